public class Quest337 : QuestChecker {}
