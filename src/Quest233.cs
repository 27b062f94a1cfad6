public class Quest233 : QuestChecker {}
