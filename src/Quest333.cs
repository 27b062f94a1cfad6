public class Quest333 : QuestChecker {}
