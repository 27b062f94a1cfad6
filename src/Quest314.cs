public class Quest314 : QuestChecker {}
