public class Quest207 : QuestChecker {}
