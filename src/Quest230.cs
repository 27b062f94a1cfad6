public class Quest230 : QuestChecker {}
