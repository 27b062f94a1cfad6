public class Quest245 : QuestChecker {}
