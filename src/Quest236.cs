public class Quest236 : QuestChecker {}
