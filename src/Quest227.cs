public class Quest227 : QuestChecker {}
