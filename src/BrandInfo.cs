/*
 * Defines a car-brand record and a fixed table of them. Each BrandInfo keeps an id, a GID and a
 * string-table id, and Name looks that string up on every read. BrandInfoData.datas holds one
 * record per brand constant, in the same order, so datas[id].Id equals id for each id from 0 to
 * 14.
 */
using UnityEngine;

public class BrandInfo {
  private int mId = 0;
  private int mGID = 0;
  private int mNameStringId = 0;

  public BrandInfo(int id, int gid, int stringId) {
    mId = id;
    mGID = gid;
    mNameStringId = stringId;
  }

  public int Id {
    get {
      return mId;
    }
  }

  public int GID {
    get {
      return mGID;
    }
  }

  /// <summary>
  /// Not cached, so the result follows whatever i18n returns at the time of reading.
  /// </summary>
  public string Name {
    get {
      return i18n.GetString(mNameStringId);
    }
  }
}

public class BrandInfoData {
  public const int BRAND_CHVL = 0;
  public const int BRAND_TESLA = 1;
  public const int BRAND_PSCH = 2;
  public const int BRAND_AUDI = 3;
  public const int BRAND_MSRT = 4;
  public const int BRAND_ASTN = 5;
  public const int BRAND_LAMBO = 6;
  public const int BRAND_BENZ = 7;
  public const int BRAND_MCLAREN = 8;
  public const int BRAND_FERRARI = 9;
  public const int BRAND_PAGANI = 10;
  public const int BRAND_KONEI = 11;
  public const int BRAND_BUGATTI = 12;
  public const int BRAND_LYKAN = 13;
  public const int BRAND_SHELBY = 14;

  /// <summary>
  /// GIDs run from 35001 to 35015 and name string ids from 409 to 423, each rising by one with the
  /// brand constant.
  /// </summary>
  public static readonly BrandInfo[] datas = new BrandInfo[]{
    new BrandInfo(BRAND_CHVL, 35001, 409),   //chevrolet
    new BrandInfo(BRAND_TESLA, 35002, 410),   //Tesla
    new BrandInfo(BRAND_PSCH, 35003, 411),   //Porsche
    new BrandInfo(BRAND_AUDI, 35004, 412),   //Audi
    new BrandInfo(BRAND_MSRT, 35005, 413),   //Maserati
    new BrandInfo(BRAND_ASTN, 35006, 414),    //Aston Martin
    new BrandInfo(BRAND_LAMBO, 35007, 415),   //Lamborghini
    new BrandInfo(BRAND_BENZ, 35008, 416),    //Mercedes
    new BrandInfo(BRAND_MCLAREN, 35009, 417),    //Mclaren
    new BrandInfo(BRAND_FERRARI, 35010, 418),    //Ferrari
    new BrandInfo(BRAND_PAGANI, 35011, 419),   //Pagani
    new BrandInfo(BRAND_KONEI, 35012, 420),   //Koenigsegg
    new BrandInfo(BRAND_BUGATTI, 35013, 421),   //Bugatti
    new BrandInfo(BRAND_LYKAN, 35014, 422),    //Lykan
    new BrandInfo(BRAND_SHELBY, 35015, 423)    //Shelby
  };

  /// <summary>
  /// Equals the number of entries in datas.
  /// </summary>
  public const int _ID_MAX = 15;
}
