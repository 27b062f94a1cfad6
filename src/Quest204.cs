public class Quest204 : QuestChecker {}
