public class Quest228 : QuestChecker {}
