public class Quest212 : QuestChecker {}
