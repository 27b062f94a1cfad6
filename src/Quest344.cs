public class Quest344 : QuestChecker {}
