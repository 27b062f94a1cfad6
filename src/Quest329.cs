public class Quest329 : QuestChecker {}
