public class Quest201 : QuestChecker {}
