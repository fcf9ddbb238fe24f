(define (group-and-flatten cmds cfg) '())
