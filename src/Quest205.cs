public class Quest205 : QuestChecker {}
