public class Quest336 : QuestChecker {}
