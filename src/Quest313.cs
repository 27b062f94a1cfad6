public class Quest313 : QuestChecker {}
