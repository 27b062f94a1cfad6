public class Quest312 : QuestChecker {}
