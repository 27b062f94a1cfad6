public class Quest210 : QuestChecker {}
