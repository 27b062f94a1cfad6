public class Quest208 : QuestChecker {}
