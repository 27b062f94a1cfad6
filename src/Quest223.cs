public class Quest223 : QuestChecker {}
