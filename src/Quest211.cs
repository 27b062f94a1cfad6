public class Quest211 : QuestChecker {}
