public class Quest214 : QuestChecker {}
