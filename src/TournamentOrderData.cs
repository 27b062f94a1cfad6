/// <summary>
/// Plain holder of a state, an index and an ID; the default constructor gives state 1 and zero for
/// the rest.
/// </summary>
public class TournamentOrderData
{
	public int state;
	public int index;
	public int tID;

	public TournamentOrderData()
	{
		this.state = 1;
		this.index = 0;
		this.tID = 0;
	}

	public TournamentOrderData(int tState, int orgIndex, int _ID)
	{
		this.state = tState;
		this.index = orgIndex;
		this.tID = _ID;
	}
}
