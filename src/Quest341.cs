public class Quest341 : QuestChecker {}
