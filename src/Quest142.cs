public class Quest142 : QuestChecker {}
