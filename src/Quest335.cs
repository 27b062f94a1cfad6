public class Quest335 : QuestChecker {}
