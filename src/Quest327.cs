public class Quest327 : QuestChecker {}
