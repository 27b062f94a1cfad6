public class Quest226 : QuestChecker {}
