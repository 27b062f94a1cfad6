public class Quest206 : QuestChecker {}
