/*
 * Costume buttons call these methods by name, and each one routes through show. A selection in one
 * array never changes the other array, so a piece of each kind can be worn together.
 */
using UnityEngine;

/// <summary>
/// Dresses the costume preview: each sN or hN shows that s or h piece and hides the others of its kind.
/// Piece N sits at index N - 1.
/// </summary>
[System.Serializable]
public class costumeselector : MonoBehaviour
{
	public GameObject[] sPieces;
	public GameObject[] hPieces;

	public void s1 () { show(sPieces, 1); }
	public void s2 () { show(sPieces, 2); }
	public void s3 () { show(sPieces, 3); }
	public void s4 () { show(sPieces, 4); }
	public void s5 () { show(sPieces, 5); }
	public void s6 () { show(sPieces, 6); }
	public void s7 () { show(sPieces, 7); }
	public void s8 () { show(sPieces, 8); }
	public void s9 () { show(sPieces, 9); }
	public void s10 () { show(sPieces, 10); }
	public void s11 () { show(sPieces, 11); }
	public void s12 () { show(sPieces, 12); }
	public void s13 () { show(sPieces, 13); }
	public void s15 () { show(sPieces, 15); }

	public void h1 () { show(hPieces, 1); }
	public void h2 () { show(hPieces, 2); }
	public void h3 () { show(hPieces, 3); }
	public void h4 () { show(hPieces, 4); }
	public void h5 () { show(hPieces, 5); }
	public void h6 () { show(hPieces, 6); }
	public void h7 () { show(hPieces, 7); }
	public void h8 () { show(hPieces, 8); }
	public void h9 () { show(hPieces, 9); }
	public void h10 () { show(hPieces, 10); }
	public void h11 () { show(hPieces, 11); }
	public void h12 () { show(hPieces, 12); }
	public void h13 () { show(hPieces, 13); }
	public void h15 () { show(hPieces, 15); }

	/// <summary>
	/// Entries that are null are skipped. A number past the end of the array hides every piece: for
	/// example, s15 on a 13-entry array shows none.
	/// </summary>
	void show (GameObject[] pieces, int number)
	{
		for (int piece = 0; piece < pieces.Length; piece++)
			if (pieces[piece] != null)
				pieces[piece].SetActive(piece == number - 1);
	}
}
