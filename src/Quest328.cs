public class Quest328 : QuestChecker {}
