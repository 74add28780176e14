/*
 * Holds a done flag for each of five loading stages and works out an overall state from them.
 * Callers set each stage as it finishes and read the combined property to see whether loading is
 * over. Writing the combined property copies that value to all five stages, so writing false
 * resets everything.
 */
namespace InfoPortalEX2.FormDataLoader
{
  public class LoadImageState_ST
  {
    private bool _isMixedCompleted = false;
    private bool _isSettingsCompleted = false;
    private bool _isLauchesCompleted = false;
    private bool _isFastTrendsCompleted = false;
    private bool _isCountersCompleted = false;
    /// <summary>
    /// The getter rebuilds this value from the five stage flags on every read, so what is stored
    /// here never outlasts the next read.
    /// </summary>
    private bool _isAllCompleted = false;

    public bool IsMixedCompleted
    {
      get { return _isMixedCompleted; }
      set
      {
        _isMixedCompleted = value;
      }
    }

    public bool IsSettingsCompleted
    {
      get { return _isSettingsCompleted; }
      set
      {
        _isSettingsCompleted = value;
      }
    }

    public bool IsLauchesCompleted
    {
      get { return _isLauchesCompleted; }
      set
      {
        _isLauchesCompleted = value;
      }
    }

    public bool IsFastTrendsCompleted
    {
      get { return _isFastTrendsCompleted; }
      set
      {
        _isFastTrendsCompleted = value;
      }
    }

    public bool IsCountersCompleted
    {
      get { return _isCountersCompleted; }
      set
      {
        _isCountersCompleted = value;
      }
    }

    public bool IsAllCompleted
    {
      get
      {
        // Only true when all five stages are set: for example, four done with counters still
        // pending gives false.
        if ((_isMixedCompleted == true) &&
            (_isSettingsCompleted == true) &&
            (_isLauchesCompleted == true) &&
            (_isFastTrendsCompleted == true) &
            (_isCountersCompleted == true))
        {
          _isAllCompleted = true;
          return _isAllCompleted;
        }
        else
        {
          _isAllCompleted = false;
          return _isAllCompleted;
        }
      }
      set
      {
        _isAllCompleted = value;
        // False clears every stage so loading starts over, and true marks every stage done.
        if (!_isAllCompleted)
        {
          _isMixedCompleted = false;
          _isSettingsCompleted = false;
          _isLauchesCompleted = false;
          _isFastTrendsCompleted = false;
          _isCountersCompleted = false;
        }
        else if (_isAllCompleted)
        {
          _isMixedCompleted = true;
          _isSettingsCompleted = true;
          _isLauchesCompleted = true;
          _isFastTrendsCompleted = true;
          _isCountersCompleted = true;
        }
      }
    }
  }
}
