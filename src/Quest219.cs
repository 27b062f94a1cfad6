public class Quest219 : QuestChecker {}
