public class Quest325 : QuestChecker {}
