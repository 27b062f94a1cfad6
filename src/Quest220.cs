public class Quest220 : QuestChecker {}
