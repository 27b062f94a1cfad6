public class Quest315 : QuestChecker {}
