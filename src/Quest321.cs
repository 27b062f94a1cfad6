public class Quest321 : QuestChecker {}
