public class Quest306 : QuestChecker {}
