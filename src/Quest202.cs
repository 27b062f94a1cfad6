public class Quest202 : QuestChecker {}
