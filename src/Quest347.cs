public class Quest347 : QuestChecker {}
