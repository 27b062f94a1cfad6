public class Quest330 : QuestChecker {}
