public class Quest200 : QuestChecker {}
