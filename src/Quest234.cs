public class Quest234 : QuestChecker {}
