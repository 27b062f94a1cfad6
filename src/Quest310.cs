public class Quest310 : QuestChecker {}
