public class Quest317 : QuestChecker {}
