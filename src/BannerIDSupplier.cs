/// <summary>
/// Hands out labels from shared static state: the first 26 calls return "A" to "Z", then a round
/// number is appended, so call 27 gives "A1" and call 53 gives "A2".
/// </summary>
public class BannerIDSupplier {

	private static char[] IDs = {
		'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 
        'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'};	
	private static int counter = -1;
	private static int idNum = 0;
	
	public static string getNextID() {
		counter++;
	
		if (counter < IDs.Length) {
			return string.Empty+IDs[counter];
		} else {
			int letterIndex = counter % IDs.Length;
			if (letterIndex == 0) {
				idNum +=1;
			}
			return IDs[letterIndex] + string.Empty + idNum;
		}
	}
	
	/// <summary>
	/// Restores the state so the next call returns "A" again.
	/// </summary>
	public static void reset(){
		counter = -1;
		idNum = 0;
}
}
