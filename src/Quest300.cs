public class Quest300 : QuestChecker {}
