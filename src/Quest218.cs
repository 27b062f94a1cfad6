public class Quest218 : QuestChecker {}
