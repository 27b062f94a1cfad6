public class Quest343 : QuestChecker {}
