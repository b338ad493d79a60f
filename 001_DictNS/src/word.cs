/*
 * Holds seven independent string values, each in a private field exposed through a matching
 * get/set property that stores and returns it unchanged, with no checks.
 */
namespace DictNS {
  #region public class Word

  public class Word {

    #region Private

    /// <summary>
    /// Fields start as null until set, so readers of any property must allow for null.
    /// </summary>
    string mp3Url;

    string partOfSpeech;

    string wrror;

    string newUrl;

    string error;

    string soughtWord;

    string soughtUrl;

    #endregion Private

    #region Public

    /// <summary>
    /// Nothing ties the properties together, so callers choose which to fill and in what order.
    /// </summary>
    public string Mp3Url {
      get { return mp3Url; }
      set { mp3Url = value;}
    }

    public string PartOfSpeech {
      get { return partOfSpeech; }
      set { partOfSpeech = value;}
    }

    public string Wrror {
      get { return wrror; }
      set { wrror = value;}
    }

    public string NewUrl {
      get { return newUrl; }
      set { newUrl = value;}
    }

    public string Error {
      get { return error; }
      set { error = value;}
    }

    public string SoughtWord {
      get { return soughtWord; }
      set { soughtWord = value;}
    }

    public string SoughtUrl {
      get { return soughtUrl; }
      set { soughtUrl = value;}
    }

    #endregion Public

  }

  #endregion public class Word

}
