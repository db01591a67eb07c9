/*
 * Plain pair of an int ID and an int count.
 */
using UnityEngine;

public class DistConster
{
	public int		ID;
	public int		Count;
	public DistConster(){}
	public DistConster( int id, int count ) {
		ID		= id;
		Count	= count;
	}
}
