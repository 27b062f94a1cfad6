public class Quest222 : QuestChecker {}
