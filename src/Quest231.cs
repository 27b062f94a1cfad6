public class Quest231 : QuestChecker {}
