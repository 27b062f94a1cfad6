public class Quest304 : QuestChecker {}
