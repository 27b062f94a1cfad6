public class Quest318 : QuestChecker {}
