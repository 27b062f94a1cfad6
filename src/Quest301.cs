public class Quest301 : QuestChecker {}
