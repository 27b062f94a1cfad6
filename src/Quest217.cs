public class Quest217 : QuestChecker {}
