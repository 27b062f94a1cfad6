public class Quest346 : QuestChecker {}
