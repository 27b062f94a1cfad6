public class Quest348 : QuestChecker {}
