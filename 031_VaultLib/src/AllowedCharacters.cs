/*
 * Checks single characters and whole names against two rule sets. Label names accept any letter,
 * digit, punctuation, symbol or whitespace character, and file or folder names accept the same set
 * minus nine path and wildcard characters. Each string validator runs its matching per-character
 * check and stops at the first rejected character, but the two treat null or empty input
 * differently.
 */
namespace VaultLib
{
  public abstract class AllowedCharacters
  {
        //For SetLabel and ListLabels(i.e., label name)        
        public static bool IsAllowedLabelNameChar(char c)
        {
            // Whitespace such as tab passes, but other control characters like NUL fall in none of
            // these categories and are rejected.
            if(char.IsLetterOrDigit(c) || 
                    char.IsPunctuation(c) ||
                    char.IsSymbol(c) || 
                    char.IsWhiteSpace(c) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //As of 4.0.2 (or RC24 of 4.0.0): Vault is more restrictive for file and folder names
        public static bool IsAllowedFileOrFolderChar(char c)
        {
            // The exclusions are tested before the category check, so ':' is rejected even though
            // it counts as punctuation.
            if ((c != '/') && 
                    (c !='\\') && 
                    (c != '>') && 
                    (c != '<') && 
                    (c != '|') && 
                    (c != ':') && 
                    (c != '*') && 
                    (c != '?') && 
                    (c != '"') && 
                    (char.IsLetterOrDigit(c) || 
                    char.IsPunctuation(c) ||
                    char.IsSymbol(c) || 
                    char.IsWhiteSpace(c) ) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }//end IsAllowedFileOrFolderChar
        
        //Some AllowedCharacters are illegal as FILE or Folder names.
        public static bool IsValidFileOrFolderName(string strName)
        {
            // Starts true, so a null or empty name counts as valid; for "a:b" the loop reaches ':'
            // and returns false.
            bool bValid = true; 
            
            if(false == string.IsNullOrEmpty(strName))
            {
                foreach(char c in strName )
                {
                     if(false == IsAllowedFileOrFolderChar(c) )
                     {
                         bValid = false;
                         break;
                     }
                }
            }

            return bValid;
        }//End isValidFileOrFolderName

        //Some (but not all) AllowedCharacters are illegal in label names
        public static bool IsValidLabelName(string strLabelName)
        {
            // Starts false, unlike the file check, so a null or empty label name is rejected.
            bool bValid = false; 
            
            if(false == string.IsNullOrEmpty(strLabelName))
            {
                bValid = true;
                foreach(char c in strLabelName )
                {
                     if(false == IsAllowedLabelNameChar(c) )
                     {
                         bValid = false;
                         break;
                     }
                }
            }
            return bValid;
        }//End isValidLabelNameName
  }
}
