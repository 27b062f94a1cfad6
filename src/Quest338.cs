public class Quest338 : QuestChecker {}
