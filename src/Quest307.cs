public class Quest307 : QuestChecker {}
