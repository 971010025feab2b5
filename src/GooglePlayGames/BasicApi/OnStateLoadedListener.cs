namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Takes a direction flag and a buffer and returns the processed buffer. This file defines no
	/// implementation, so callers must not assume what the flag does or that the array is copied.
	/// </summary>
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

	/// <summary>
	/// The callback invoked when a game state is saved or loaded.
	/// </summary>
	public interface OnStateLoadedListener
	{
		/// <summary>
		/// Handles the loading of a game's persisted state. If the load was unsuccessful, data will
        /// be null.
		/// </summary>
		/// <param name="success"> True if the load was successful, false otherwise. </param>
		/// <param name="slot">The slot number that was loaded</param>
		/// <param name="data">The unencrypted state data that was loaded if the load was successful, 
		/// null if it was not.</param>
		void OnStateLoaded(bool success, int slot, byte[] data);

		/// <summary>
		/// Handles when the game that is about to be persisted conflicts with what is in the server
		/// (e.g. the cloud). The function is run on a separate thread but there is nothing in the
		/// interface to specify how it should be run.  The function blocks until a value is returned.
		/// </summary>
		/// <returns>The preferred game state data.</returns>
		/// <param name="slot">The slot number that was saved</param>
		/// <param name="localData">data from the local cache.</param>
		/// <param name="serverData"> data from the server.</param>
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

		/// <summary>
		/// Handles the event where a game state fails to save.
		/// </summary>
		/// <param name="success">If set to <c>true</c> the data was successfully saved.</param>
		/// <param name="slot">The slot number that was being saved</param>
		void OnStateSaved(bool success, int slot);
	}
}
