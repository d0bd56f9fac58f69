/*
 * Captures the sound-scene selection, player state and hearing-loss simulation flag so that they
 * can be restored later. GetCurrentState reads everything first, then optionally stops the player
 * and turns the simulation off, which means the snapshot holds the values from before those
 * changes. Apply writes the saved category, scene and simulation flag back, and it can also bring
 * back playback. Both methods use the shared SceneManager and HearingLoss singletons and skip all
 * work when the manager, its selector or its player is missing.
 */
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.SoundScenes;

namespace ZalleRo.FittingApp.Fentanix
{
    public class PlayerControlState
    {
        #region Fields

        private string _scene; // selected scene
        private CategoryItem _category; // selected main category
        private bool _hLSimulationState; // On/Off

        private PlayerState _playerState; // play/stop/pause

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the scene manager, selector or player is absent, so callers must check
        /// for null before calling Apply; in that case nothing is stopped or switched off.
        /// </summary>
        public static PlayerControlState GetCurrentState(bool stopPlayer, bool hlSimOff)
        {
            PlayerControlState state = null;

            if (SceneManager.Instance != null &&
                SceneManager.Instance.SceneSelector != null &&
                SceneManager.Instance.ScenePlayer != null)
            {
                state = new PlayerControlState();
                state._category = SceneManager.Instance.SceneSelector.SelectedCategory;
                state._scene = SceneManager.Instance.SceneSelector.SelectedSceneName;
                state._playerState = SceneManager.Instance.ScenePlayer.State;

                // Read before the hlSimOff switch below, so Apply restores the on/off value the
                // user had.
                state._hLSimulationState = HearingLoss.SimulationOn;

                // Runs after _playerState is stored, so a snapshot taken while playing still
                // records PLAYING and Apply can restart playback.
                if (stopPlayer)
                {
                    SceneManager.Instance.ScenePlayer.Stop();
                }

                if (hlSimOff)
                {
                    HearingLoss.SimulationOn = false;
                }
            }

            return state;
        }

        /// <summary>
        /// Restores the selection and simulation flag whatever withPlayerState is; with false,
        /// playback is left as it currently is.
        /// </summary>
        public void Apply(bool withPlayerState)
        {
            if (SceneManager.Instance != null &&
                SceneManager.Instance.SceneSelector != null &&
                SceneManager.Instance.ScenePlayer != null)
            {
                // The category is written before the scene name, following the order in which they
                // were captured.
                SceneManager.Instance.SceneSelector.SelectedCategory = _category;
                SceneManager.Instance.SceneSelector.SelectedSceneName = _scene;

                HearingLoss.SimulationOn = _hLSimulationState;

                if (withPlayerState)
                {
                    // A saved playing state starts playback again unless the player is already
                    // playing.
                    if (_playerState == PlayerState.PLAYING && SceneManager.Instance.ScenePlayer.State != PlayerState.PLAYING)
                    {
                        // if the player state was Playing, resume it to Playing
                        SceneManager.Instance.ScenePlayer.Play();
                    }
                    else if (SceneManager.Instance.ScenePlayer.State != PlayerState.PAUSED)
                    {
                        // Reached by every case the first branch skips: a paused player stays
                        // paused, and any other state is stopped.
                        SceneManager.Instance.ScenePlayer.Stop();
                    }
                }
            }
        }

        #endregion
    }
}
