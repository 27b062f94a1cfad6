public class Quest302 : QuestChecker {}
