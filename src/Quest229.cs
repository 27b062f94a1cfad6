public class Quest229 : QuestChecker {}
