/*
 * Holds one aquarium slot's state as received in aqua_list. Its times are compared with UTC
 * milliseconds, and f_base_we is parsed as an invariant-culture float.
 */
using UnityEngine;

public class AquaSlotData
{
	public int		position;
	public int 		f_id;
	public int 		f_grade;
	public string 	f_base_we;
	public int 		f_grow_type;
	public int 		f_base_price;
	public int 		f_grow_price;
	public long 	start_time;
	public long		end_time;
	public int 		b1_type;
	public int 		b1_value;
	public long 	b1_time;
	public int 		b2_type;
	public int 		b2_value;
	public long 	b2_time;
	public int 		b3_type;
	public int 		b3_value;
	public long 	b3_time;
	public int 		b_reward;
	public int 		f_lock;
}
