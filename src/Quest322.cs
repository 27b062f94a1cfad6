public class Quest322 : QuestChecker {}
