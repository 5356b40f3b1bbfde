using UnityEngine;


public class Output : MonoBehaviour {
	public string stringToEdit = "Hello World\nI've got 2 lines...";
	void OnGUI() {
		//Store original colors
		Color origColor = GUI.color;
		Color origContentColor = GUI.contentColor;
		Color origBackgroundColor= GUI.backgroundColor;

		//Make text control transparent
		GUI.contentColor = new Color(1,1,1,0);

		//Copy the textarea style to measure cursor positions
		GUIStyle textstyle = new GUIStyle(GUI.skin.textArea);

		Rect textrect = new Rect(Screen.width/2, 20, Screen.width-10, Screen.height-20);
		stringToEdit = GUI.TextArea(textrect, stringToEdit);

		// The TextArea drawn just above took the previous keyboard control ID, so subtracting one
		// reaches its TextEditor state; another GUI call inserted between them would break this.
		int controlID = GUIUtility.GetControlID(textrect.GetHashCode(), FocusType.Keyboard) - 1;
		TextEditor editor = (TextEditor)GUIUtility.GetStateObject( typeof(TextEditor), controlID );

		//Make the background transparent for next GUI call
		GUI.backgroundColor = new Color(1,1,1,0);

		//Record all the states that might be changed now :-(
		int caretPos = editor.pos;
		// Both the caret (pos) and the selection anchor (selectPos) are saved because the word
		// loop moves them.
		int selectPos = editor.selectPos;

		//Move to the end of the text
		editor.MoveTextEnd();
		int endPos = editor.pos;

		//Move to the beginning and loop through each word and color it differently
		Random.seed = 123;
		editor.MoveTextStart();
		while( editor.pos != endPos ) {
			editor.SelectToStartOfNextWord();
			string word = editor.SelectedText;

			GUI.contentColor = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));

			Vector2 start = textstyle.GetCursorPixelPosition(editor.position, editor.content, editor.selectPos);
			Vector2 end = textstyle.GetCursorPixelPosition(editor.position, editor.content, editor.pos);
			GUI.TextField(new Rect(start.x-textstyle.border.left, start.y-textstyle.border.top, end.x, end.y), word);

			// Move to the next word
			editor.MoveToStartOfNextWord();
		}

		//And finally restore editor states
		Vector2 cursorpos = textstyle.GetCursorPixelPosition(editor.position, editor.content, selectPos);
		// The anchor is placed first and the selection is then extended to the caret, rebuilding
		// the user's selection in its original direction.
		editor.MoveCursorToPosition(cursorpos);
		Vector2 caretCursorPos = textstyle.GetCursorPixelPosition(editor.position, editor.content, caretPos);
		editor.SelectToPosition(caretCursorPos);

		//Restore original colors
		GUI.color = origColor;
		GUI.contentColor = origContentColor;
		GUI.backgroundColor = origBackgroundColor;
	}
}
