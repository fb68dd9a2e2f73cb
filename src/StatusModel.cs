/// <summary>
/// Three parallel status enums for models, houses and shop items, each starting at Unavailable as
/// zero.
/// </summary>
public enum StatusModel
{
    Unavailable = 0,
    Lock,
    Exist,
    Available,
}

public enum StatusModelHouse  
{
    Unavailable = 0,
    Lock  ,
    Used ,
    CanUse,
}

public enum StatusModelShop  
{
    Unavailable = 0,
    NoCanBuyForCurrency,
    Bought,
    CanBuy,
}
