public class Quest235 : QuestChecker {}
