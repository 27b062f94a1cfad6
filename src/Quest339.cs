public class Quest339 : QuestChecker {}
