public class Quest232 : QuestChecker {}
