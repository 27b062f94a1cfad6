public class Quest332 : QuestChecker {}
