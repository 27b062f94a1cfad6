public class Quest334 : QuestChecker {}
