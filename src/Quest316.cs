public class Quest316 : QuestChecker {}
