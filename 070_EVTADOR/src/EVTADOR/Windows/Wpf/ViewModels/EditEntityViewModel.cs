/*
 * Base for views that edit one entity in place. At construction it snapshots the entity with
 * AutoMapper, so Cancel can copy the snapshot back over the same instance. Save is enabled only
 * while the entity and the UI report no validation errors. Subclasses supply the title.
 */
using AutoMapper;
using EVTADOR.Data.Entities.Base;

namespace EVTADOR.Windows.Wpf.ViewModels
{
    /// <summary>
    /// EditEntityViewModel
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class EditEntityViewModel<T> :
        ViewModelBase, IEditEntityViewModel<T>
        where T : NotifyingObject
    {
        /// <summary>
        /// EditEntityViewModel constructor.
        /// </summary>
        /// <param name="entity">T</param>
        /// <param name="mapper">IMappingEngine</param>
        public EditEntityViewModel(T entity, IMappingEngine mapper)
        {
            _entity = entity;
            _mapper = mapper;
            // Map<T, T> builds a separate T holding the current values. The snapshot is taken only
            // once, so Cancel always reverts to the state at construction.
            _backup = _mapper.Map<T, T>(_entity);
        }

        #region Constants, embedded Types

        #endregion

        #region Variables

        /// <summary>
        /// _entity variable
        /// </summary>
        private T _entity;
        /// <summary>
        /// _mapper variable
        /// </summary>
        private readonly IMappingEngine _mapper;
        /// <summary>
        /// _backup variable
        /// </summary>
        private readonly T _backup;

        #endregion

        #region Delegates, events

        #endregion

        #region Properties

        #region Commands

        #region Cancel

        /// <summary>
        /// _cancelCommand variable
        /// </summary>
        private RelayCommand _cancelCommand;

        /// <summary>
        /// CancelCommand property
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    // The command is created on first access and reused, so bindings always get
                    // one command instance.
                    _cancelCommand = new RelayCommand(x =>
                    {
                        // Copies the backup onto the existing entity rather than replacing it, so
                        // anything holding Entity sees the restored values; the copy goes through
                        // the static Mapper.
                        Mapper.Map(_backup, _entity);
                    });
                }
                return _cancelCommand;
            }
        }

        #endregion

        /// <summary>
        /// Entity property
        /// </summary>
        public T Entity
        {
            get
            {
                return _entity;
            }

        }

        /// <summary>
        /// _saveCommand variable
        /// </summary>
        private RelayCommand _saveCommand;

        /// <summary>
        /// SaveCommand property
        /// </summary>
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // The execute delegate does nothing; the command's logic lies in its
                    // can-execute check. That check requires the entity's IsValid and a
                    // UIValidationErrorCount of zero, which is the count of distinct item:property
                    // errors recorded with AddUIValidationError.
                    _saveCommand =
                        new RelayCommand(
                            x => { },
                            x => _entity.IsValid && UIValidationErrorCount == 0);
                }
                return _saveCommand;
            }
        }

        #endregion

        #region TitleText property

        /// <summary>
        /// TitleText property
        /// </summary>
        public abstract string TitleText { get; }

        #endregion

        #endregion
    }
}
