// Represents a product, such as stock, fund, bond or else.

internal sealed class SymbolInfo
{
  // Symbol.

  private string symbol;

  // Exchange.

  private string exchange;

  // English name.

  private string nameEn;

  // Name.

  private string name;

  // Type.

  private string type;

  // 产品标志.

  private long bitFlag;

  // CId.

  private long cId;

  // Id.

  private long id;

  // Id 的加密数字.

  private long encryptedId = -1L;

  // NumberEncryptor.

  private static readonly AlnoVio.Shared.NumberEncryptor numberEncryptor =
    new AlnoVio.Shared.NumberEncryptor(
      1048517L, 4194304L, 61006L);

  // Properties.

  // Symbol.

  public string Symbol
  {
    get
    {
      return symbol;
    }

    set
    {
      symbol = value;
    }
  }

  // Exchange.

  public string Exchange
  {
    get
    {
      return exchange;
    }

    set
    {
      exchange = value;
    }
  }

  // NameEn 英文名称.

  public string NameEn
  {
    get
    {
      return nameEn;
    }

    set
    {
      nameEn = value;
    }
  }

  // Name.

  public string Name
  {
    get
    {
      return name;
    }

    set
    {
      name = value;
    }
  }

  // Type.

  public string Type
  {
    get
    {
      return type;
    }

    set
    {
      type = value;
    }
  }

  // 产品标志.

  public long BitFlag
  {
    get
    {
      return bitFlag;
    }

    set
    {
      bitFlag = value;
    }
  }

  // CId.

  public long CId
  {
    get
    {
      return cId;
    }

    set
    {
      cId = value;
    }
  }

  // Id.

  public long Id
  {
    get
    {
      return id;
    }

    // A value set here after EId has been read does not show in EId, which keeps its cached
    // result.
    set
    {
      id = value;
    }
  }

  // NumberEncryptor.

  private static AlnoVio.Shared.NumberEncryptor _NumberEncryptor
  {
    // Every instance uses this one static encryptor, built once with fixed parameters.
    get
    {
      return numberEncryptor;
    }
  }

  // EId 加密的数字标识.

  public long EId
  {
    // The encrypted Id is computed lazily. The field starts at -1 to mean "not computed yet", so
    // the first read encrypts Id and stores it, and later reads return the stored value.
    get
    {
      // Locking on the instance keeps two threads from both running the encryption on the first
      // read.
      lock (this)
      {
        // If Encrypt returns -1 for some Id, the check passes again and the value is recomputed on
        // every read.
        if (encryptedId == -1)
        {
          encryptedId = _NumberEncryptor.Encrypt(Id);
        }
      }

      return encryptedId;
    }
  }
}
