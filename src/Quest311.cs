public class Quest311 : QuestChecker {}
