public class Quest320 : QuestChecker {}
