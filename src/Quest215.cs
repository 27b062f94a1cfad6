public class Quest215 : QuestChecker {}
