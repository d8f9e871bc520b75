using UnityEngine;
using UnityEngine.UI;
using TMPro; //for the text fields

/* This is where we code the interface to be more functional.
 * We will manage the encryption/decryption processes here. */

public class InterfaceController : MonoBehaviour
{
    public TMP_InputField inputField;
    public TMP_InputField keyField;
    public TMP_Text outputText;
    public TMP_Text titleLabel;
    public TMP_Text outputTitleText;
    public GameObject outputPanel; // The panel to show/hide output
    public TMP_Text goButtonText;  // Reference to the "Go" button's text
    public Button goButton;
    public Button copyButton;

    void Start()
    {
        // String concatenation treats a null mode as empty.
        titleLabel.text = MenuController.operationMode + " your message:";

        // Hide the output panel initially
        outputPanel.SetActive(false);
        // Attach listener for the Copy button
        copyButton.onClick.AddListener(CopyTextToClipboard);

        // Set "Go" button text based on operation mode
        goButtonText.text = (MenuController.operationMode == "Encrypt") ? "Encrypt" : "Decrypt";

        Debug.Log("Go button text set to " + goButtonText.text + ".");
    }

    public void OnGoButtonClicked()
    {
        Debug.Log("Go button clicked.");

        string inputText = inputField.text;
        string key = keyField.text;

        if (!string.IsNullOrWhiteSpace(inputText) && !string.IsNullOrWhiteSpace(key))
        {
            Debug.Log("Operation Mode: " + MenuController.operationMode);

            // Any mode other than exactly "Encrypt", including null, takes the decrypt path.
            if (MenuController.operationMode == "Encrypt")
            {
                outputText.text = EncryptDecrypt(inputText, key, true); // true for encryption
                outputTitleText.text = "Encrypted Message:"; // Set title to "Encrypted Message"
            }
            else // Assuming "Decrypt"
            {
                outputText.text = EncryptDecrypt(inputText, key, false); // false for decryption
                outputTitleText.text = "Decrypted Message:"; // Set title to "Decrypted Message"
            }

            // Show the output panel
            outputPanel.SetActive(true);
        }
        else
        {
            // Error message for invalid input or key
            outputText.text = "Invalid input or key. Please try again.";
            outputTitleText.text = "Error"; // Set title to "Error" for invalid input
            outputPanel.SetActive(true); // Optionally show error in the output panel
            Debug.Log("Invalid input or key.");
        }
    }

    private string EncryptDecrypt(string input, string key, bool encrypt)
    {
        string result = "";
        string extendedKey = "";

        // Create the extended key by repeating the input key enough to match the length of the input string
        for (int i = 0; i < input.Length; i++)
        {
            // The caller's whitespace check ensures the key is non-empty, so this modulo never
            // divides by zero.
            extendedKey += key[i % key.Length];
        }

        // Process each character using the corresponding character in the extended key
        for (int i = 0; i < input.Length; i++)
        {
            char currentChar = input[i];
            // Key position advances on every character, including ones passed through unchanged,
            // so punctuation still uses up a key character.
            char keyChar = extendedKey[i];

            // Determine the shift value based on the key character
            int keyShift;
            if (char.IsDigit(keyChar))
            {
                // Key shifts run 0-9 for digits, 10-35 for lowercase letters and 36-61 for
                // uppercase letters.
                keyShift = keyChar - '0';
            }
            else if (char.IsLower(keyChar))
            {
                keyShift = keyChar - 'a' + 10;
            }
            else // Assuming uppercase letter for key
            {
                keyShift = keyChar - 'A' + 36;
            }

            // The ASCII limit keeps non-ASCII letters and digits, which IsLetterOrDigit accepts,
            // from being shifted against 'A', 'a' or '0'.
            if (currentChar < 128 && char.IsLetterOrDigit(currentChar)) // ASCII letters and digits only
            {
                int shiftBase = char.IsDigit(currentChar) ? '0' : (char.IsUpper(currentChar) ? 'A' : 'a');
                // Digits wrap modulo 10 and letters modulo 26, so a key shift of 36 moves a letter
                // by 10. For example, '7' with key '5' becomes (7 + 5) % 10 = 2, which is '2'.
                int currentCharBase = char.IsDigit(currentChar) ? 10 : 26;

                int currentCharPos = currentChar - shiftBase;
                // C# % keeps the sign of the left operand, so adding the base and taking % again
                // keeps the result in range. For example, position 2 with shift 5 in base 26 gives
                // (2 - 5) % 26 = -3, then (-3 + 26) % 26 = 23.
                int shiftedChar = encrypt ? (currentCharPos + keyShift) % currentCharBase : ((currentCharPos - keyShift) % currentCharBase + currentCharBase) % currentCharBase;

                char resultChar = (char)(shiftBase + shiftedChar);
                result += resultChar;
            }
            else
            {
                result += currentChar; // Non-alphanumeric and non-ASCII characters remain unchanged
            }
        }

        // Return the final string
        return result;
    }

    void CopyTextToClipboard()
    {
        // Check if the outputText field is null or contains no text
        if (outputText == null || string.IsNullOrEmpty(outputText.text))
        {
            Debug.LogWarning("No text to copy!");
            return; // Exit the method if there's nothing to copy
        }

        // Create a TextEditor instance and initialize it with the text from outputText
        TextEditor te = new TextEditor
        {
            text = outputText.text // Use the text from outputText
        };

        // Select all the text in the TextEditor
        te.SelectAll();

        // Copy the selected text to the clipboard
        te.Copy();
    }



}
