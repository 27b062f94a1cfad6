public class Quest342 : QuestChecker {}
