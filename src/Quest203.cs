public class Quest203 : QuestChecker {}
