public class Quest239 : QuestChecker {}
