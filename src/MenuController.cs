using UnityEngine;
using UnityEngine.SceneManagement;

/*This script will be responsible for managing the menu interactions
 * and scene transitions, such as moving from menu to encryption
 * screen.*/

public class MenuController : MonoBehaviour
{

    /// <summary>
    /// This is static so the value survives the scene load and is read by
    /// InterfaceController.Start. It is compared by exact string.
    /// </summary>
    public static string operationMode;

    //Attach this method to the 'Encrypt' button's OnClick event
    public void OnEncryptButtonClicked()
    {
        try
        {
            // The mode must be set before LoadScene so the new scene sees it.
            operationMode = "Encrypt";
            Debug.Log("Encryption mode selected.");
            // The scene name must match a scene included in the build settings.
            SceneManager.LoadScene("Interface");
        }
        catch (System.Exception e)
        {
            Debug.LogError("Failed to load Interface scene for Encryption: " + e);
        }
    }

    //Attach this method to the 'Decrypt' button's OnClick event
    public void OnDecryptButtonClicked()
    {
        try
        {
            operationMode = "Decrypt";
            Debug.Log("Decryption mode selected.");
            SceneManager.LoadScene("Interface");
        }
        catch (System.Exception e)
        {
            Debug.LogError("Failed to load Interface scene for Decryption: " + e);
        }
    }


    //This method will reload the main menu when 'Back' is clicked
    public void OnBackButtonClicked()
    {
        try
        {
            Debug.Log("Returning to Main Menu.");
            SceneManager.LoadScene("MainMenu");
        }
        catch (System.Exception e)
        {
            Debug.LogError("Failed to load Main Menu scene: " + e);
        }
    }


    //This method will quit the application
    public void OnExitButtonClicked()
    {
        Debug.Log("Exit button clicked - quitting application.");
        Application.Quit(); // This will quit the application in a build
    }


}
