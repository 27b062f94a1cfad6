public class Quest309 : QuestChecker {}
