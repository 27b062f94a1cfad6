public class Quest216 : QuestChecker {}
