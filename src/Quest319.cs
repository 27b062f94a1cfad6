public class Quest319 : QuestChecker {}
