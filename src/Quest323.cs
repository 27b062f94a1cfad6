public class Quest323 : QuestChecker {}
